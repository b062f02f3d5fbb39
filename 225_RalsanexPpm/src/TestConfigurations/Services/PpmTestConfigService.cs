/*
 * Keeps a connected device's list of test configurations and the id of its current one. Both are
 * read over GATT characteristics and cached in memory, and the list is also persisted in app
 * settings keyed by device id. Reads go through GetDeviceTestConfigs, which fills the in-memory
 * list once: from the persisted snapshot when its saved stats match the device's live stats,
 * otherwise by fetching each config by index. Adds and deletes send a command to the device first,
 * then update the cache and the persisted snapshot and publish a hub message. The current id is
 * cached separately and updated from live-measurement messages or SetCurrentTestConfig, with each
 * cache guarded by its own semaphore.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Easy.MessageHub;
using Ralsanex.Ppm.Devices;
using Ralsanex.Ppm.Devices.Communication;
using Ralsanex.Ppm.Serialization;
using Ralsanex.Ppm.Services;
using Ralsanex.Ppm.TestConfigurations.Repositories;
using Ralsanex.Ppm.LiveMeasurements.Services;
using Ralsanex.Opm.AppSettings.Repositories;
using Ralsanex.Opm.AppSettings;
using Ralsanex.Opm.TestConfigurations;
using Ralsanex.Opm.Devices;
using Ralsanex.Common.Messages;

namespace Ralsanex.Ppm.TestConfigurations.Services
{
    /// <summary>
    /// Thrown by DeleteTestConfig when the id to delete equals the id of the configuration
    /// currently set on the device.
    /// </summary>
    public class DeleteCurrentlySetTestConfigurationException : InvalidOperationException { }

    /// <summary>
    /// Published by SetCurrentTestConfigIdCache only when the cached id actually changes, so
    /// setting the same id twice publishes once.
    /// </summary>
    public class CurrentTestConfigChanged { }
	
	/// <summary>
	/// Persisted snapshot of the device list together with the stats read when it was saved;
	/// GetDeviceCache reuses the list only while info.Stats.CompareTo returns true for the device's
	/// live stats.
	/// </summary>
	public class DeviceCacheInfo
    {
        public static readonly DeviceCacheInfo Empty = new DeviceCacheInfo();

        public List<PpmTestConfigDataModel> TestConfigs { get; set; }

        public TestConfigStats Stats { get; set; }
    }

    internal class PpmTestConfigService : PpmDeviceServiceBase, IPpmTestConfigService
    {
        /// <summary>
        /// Returned by GetTestConfigsCountMax and compared with ActiveTestConfigCount in
        /// PushTestConfig to refuse a new config at 15 or more.
        /// </summary>
        private const int DeviceTestConfigsCountMax = 15;

        public enum TestConfigLECommand : byte
        {
            GET_AT_INDEX = 0x01,
            ADD = 0x02,
            DELETE_BY_ID = 0x03,
            WIPEOUT = 0x04,
            CAPABILITIES = 0x05,
        };

        /// <summary>
        /// Version passed to every serialize call here and to the stats and current-id reads;
        /// configs read by index use the version returned with their data instead.
        /// </summary>
        private const byte PpmBinarySerializerVersion = 0;

        /// <summary>
        /// All-ones id that marks the current-id cache as not yet loaded; GetCurrentTestConfigId
        /// reads the device whenever the cache holds this value.
        /// </summary>
        private static readonly Guid UnassignedTestConfigId = Guid.Parse("ffffffff-ffff-ffff-ffff-ffffffffffff");

        /// <summary>
        /// Guards _deviceCache across the awaited device reads and settings saves done while
        /// filling or changing it.
        /// </summary>
        private readonly SemaphoreSlim _deviceCacheSemaphore = new SemaphoreSlim(1, 1);
        private readonly SemaphoreSlim _currentTestConfigIdCacheSemaphore = new SemaphoreSlim(1, 1);

        private readonly IPpmBinarySerializer _serializer;
        private readonly IPpmTestConfigRepository _repo;
        private readonly IAppSettingRepository _settings;
        private readonly MessageHubSubscription<LiveMeasurementTestConfigChanged> _liveMeasurementTestConfigChangedSubscription;

        /// <summary>
        /// Null until the first GetDeviceTestConfigs; the add and remove helpers skip it while
        /// null, so those changes reach only the device.
        /// </summary>
        private List<IPpmTestConfig> _deviceCache;

        private Guid _currentTestConfigIdCache = UnassignedTestConfigId;

        public PpmTestConfigService(IPpmSession session, ICommunicationAdapter adapter, IMessageHub hub, IPpmBinarySerializer serializer, IPpmTestConfigRepository repo, IAppSettingRepository settings)
            : base(session, adapter, hub)
        {
            _serializer = serializer;
            _repo = repo;
            _settings = settings;

            _liveMeasurementTestConfigChangedSubscription = Hub.CreateSubscription<LiveMeasurementTestConfigChanged>(OnLiveMeasurementTestConfigChanged);
        }

        /// <summary>
        /// Hub callback that forwards to the overridable task-returning method.
        /// </summary>
        private async void OnLiveMeasurementTestConfigChanged(LiveMeasurementTestConfigChanged e)
        {
            await OnLiveMeasurementTestConfigChangedInternal(e);
        }

        protected virtual async Task OnLiveMeasurementTestConfigChangedInternal(LiveMeasurementTestConfigChanged e)
        {
            await SetCurrentTestConfigIdCache(e.TestConfigId);
        }

        /// <summary>
        /// Compares and stores under the semaphore, then publishes only after releasing it and only
        /// when the value changed; the early return still runs the finally block.
        /// </summary>
        private async Task SetCurrentTestConfigIdCache(Guid id)
        {
            await _currentTestConfigIdCacheSemaphore.WaitAsync();
            try
            {
                if (_currentTestConfigIdCache == id)
                {
                    return;
                }

                _currentTestConfigIdCache = id;
            }
            finally
            {
                _currentTestConfigIdCacheSemaphore.Release();
            }

            Hub.Publish(new CurrentTestConfigChanged());
        }

        #region IPPMTestConfigStrategy

        public virtual Task<int> GetTestConfigsCountMax()
        {
            return Task.FromResult(DeviceTestConfigsCountMax);
        }

        public virtual async Task<IPpmTestConfig> GetCurrentTestConfig()
        {
            return await GetCurrentTestConfigInternal();
        }

        /// <summary>
        /// Loads the list before the id; returns null when the device's current id is not among the
        /// listed configs.
        /// </summary>
        private async Task<IPpmTestConfig> GetCurrentTestConfigInternal()
        {
            var testConfigs = await GetDeviceTestConfigs();

            var id = await GetCurrentTestConfigId();

            return testConfigs.FirstOrDefault(x => x.Id == id);
        }

        /// <summary>
        /// Holding the semaphore across the load makes concurrent first callers wait, so the list
        /// is loaded once; a copy is returned so callers cannot change the cache.
        /// </summary>
        public async Task<List<IPpmTestConfig>> GetDeviceTestConfigs()
        {
            await _deviceCacheSemaphore.WaitAsync();
            try
            {
                if (_deviceCache == null)
                {
                    _deviceCache = await GetDeviceCache();
                    // The snapshot is saved straight after loading, which reads the stats from the
                    // device again so the saved stats match what was just loaded.
                    await SaveDeviceCacheInfo();
                }
                return new List<IPpmTestConfig>(_deviceCache);
            }
            finally
            {
                _deviceCacheSemaphore.Release();
            }
        }

        private async Task<List<IPpmTestConfig>> GetDeviceCache()
        {
            var info = await LoadDeviceCacheInfo();

            var stats = await GetTestConfigStatsInternal();

            // When the stats match, the list is rebuilt from the persisted data models without
            // fetching each config; any mismatch falls back to a full device read.
            if (info.Stats.CompareTo(stats))
            {
                var deserialized = info.TestConfigs.Select(testConfigData => new PpmTestConfig(testConfigData, _repo));
                return new List<IPpmTestConfig>(deserialized);
            }
            else
            {
                return await GetDeviceTestConfigsFromDevice();
            }
        }

        private async Task<DeviceCacheInfo> LoadDeviceCacheInfo()
        {
            // Setting key has the form DeviceCacheInfo:<device id>, so each device keeps its own
            // snapshot.
            return (await _settings.GetById($"{nameof(DeviceCacheInfo)}:{Session.Device.Id}", DeviceCacheInfo.Empty)).Value;
        }

        private async Task<TestConfigStats> GetTestConfigStatsInternal()
        {
            var bytes = await Adapter.GetValue(Session, PpmGattServices.PPM_TEST_CONFIG_SERVICE, PpmGattCharacteristics.TESTCONFIG_STATS);
            return _serializer.Deserialize<TestConfigStats>(bytes, PpmBinarySerializerVersion);
        }

        private async Task<List<IPpmTestConfig>> GetDeviceTestConfigsFromDevice()
        {
            var stats = await GetTestConfigStatsInternal();

            var testConfigs = new List<IPpmTestConfig>();

            // Fetches indexes 0 to ActiveTestConfigCount - 1 with one command each; for example, a
            // count of 3 sends three GET_AT_INDEX commands.
            for (byte index = 0; index < stats.ActiveTestConfigCount; index++)
            {
                var testConfig = await GetTestConfigAtIndex(index);
                testConfigs.Add(testConfig);
            }

            return testConfigs;
        }

        private async Task<PpmTestConfig> GetTestConfigAtIndex(byte index)
        {
            // Payload is the GET_AT_INDEX opcode followed by the index byte; the result carries
            // both the data and the version used to deserialize it.
            var commandResult = await Adapter.GetBytesFromDevice(
                Session,
                PpmGattServices.PPM_TEST_CONFIG_SERVICE, PpmGattCharacteristics.TESTCONFIG_COMMAND, PpmGattCharacteristics.TESTCONFIG_LENGTH, PpmGattCharacteristics.TESTCONFIG_DATA,
                new[] { (byte)TestConfigLECommand.GET_AT_INDEX, index });

            return new PpmTestConfig(_serializer.Deserialize<PpmTestConfigDataModel>(commandResult.Data, commandResult.Version), _repo);
        }

        private async Task SaveDeviceCacheInfo()
        {
            var stats = await GetTestConfigStatsInternal();

            var info = new DeviceCacheInfo
            {
                Stats = stats,
                TestConfigs = _deviceCache?.Select((testConfig) => testConfig.CreateDataModel()).ToList(),
            };

            await _settings.Save(new AppSetting<DeviceCacheInfo> { Id = $"{nameof(DeviceCacheInfo)}:{Session.Device.Id}", Value = info });
        }

        private async Task<Guid> GetCurrentTestConfigId()
        {
            await _currentTestConfigIdCacheSemaphore.WaitAsync();
            try
            {
                // The device is read only while the cache holds the unassigned marker; afterwards
                // the cached id is returned until a message or SetCurrentTestConfig replaces it.
                if (_currentTestConfigIdCache == UnassignedTestConfigId)
                {
                    var bytes = await Adapter.GetValue(Session, PpmGattServices.PPM_TEST_CONFIG_SERVICE, PpmGattCharacteristics.CURRENT_ID);
                    _currentTestConfigIdCache = _serializer.Deserialize<Guid>(bytes, PpmBinarySerializerVersion);
                }
                return _currentTestConfigIdCache;
            }
            finally
            {
                _currentTestConfigIdCacheSemaphore.Release();
            }
        }

        public virtual async Task SetCurrentTestConfig(IPpmTestConfig testConfig)
        {
            // Membership is checked against the cached list, which may trigger the first device
            // load.
            if (!await ContainsTestConfigInternal(testConfig.Id))
            {
                throw new InvalidOperationException("The current test configuration must be on the device.");
            }

            // The device is written before the cache, so if the write throws, the cached id stays
            // unchanged and nothing is published.
            await Adapter.SetValue(Session, PpmGattServices.PPM_TEST_CONFIG_SERVICE, PpmGattCharacteristics.CURRENT_ID, testConfig.Id.ToByteArray());
            await SetCurrentTestConfigIdCache(testConfig.Id);
        }

        private async Task<bool> ContainsTestConfigInternal(Guid id)
        {
            var testConfigs = await GetDeviceTestConfigs();

            return testConfigs.Any(x => x.Id == id);
        }

        public virtual async Task<bool> ContainsTestConfig(Guid id)
        {
            return await ContainsTestConfigInternal(id);
        }

        public virtual async Task<List<IPpmTestConfig>> PullTestConfigs()
        {
            await SaveDeviceTestConfigsToRepo();

            return await GetRepoTestConfigs();
        }

        private async Task SaveDeviceTestConfigsToRepo()
        {
            var deviceTestConfigs = await GetDeviceTestConfigs();
            var repoTestConfigs = await GetRepoTestConfigs();

            // The comparer matches on Id only, so only configs whose id is not yet in the
            // repository are saved; existing repository entries with the same id are not
            // overwritten.
            foreach (var testConfig in deviceTestConfigs.Except(repoTestConfigs, new TestConfigEqualityComparer()))
            {
                await _repo.Save(testConfig);
            }
        }

        private async Task<List<IPpmTestConfig>> GetRepoTestConfigs()
        {
            return (await _repo.GetAll()).ToList();
        }

        public virtual async Task PushTestConfig(IPpmTestConfig testConfig)
        {
            // A config already on the device returns early, with no device write and no
            // TestConfigAdded message.
            if (await ContainsTestConfigInternal(testConfig.Id))
            {
                return;
            }

            var stats = await GetTestConfigStatsInternal();

            // Storage is full at 15 or more active configs, or when no slot is free and nothing is
            // awaiting deletion; for example, 10 active, 0 available and 3 to delete triggers
            // compaction before the add.
            if (stats.ActiveTestConfigCount >= DeviceTestConfigsCountMax || (stats.TestConfigAvailableSlots == 0 && stats.TestConfigToDelete == 0))
            {
                throw new TestConfigStorageFullException();
            }
            else if (stats.TestConfigAvailableSlots == 0 && stats.TestConfigToDelete != 0)
            {
                await CompactTestConfigs(stats);
            }

            await AddTestConfigToDevice(testConfig);
            await AddTestConfigToDeviceCache(testConfig);

            Hub.Publish(new TestConfigAdded());
        }

        /// <summary>
        /// Takes the list before wiping, because after WIPEOUT the device holds none; it then
        /// re-adds each config in cached order, so the cache still describes the device afterwards.
        /// </summary>
        private async Task CompactTestConfigs(TestConfigStats stats)
        {
            var testConfigs = await GetDeviceTestConfigs();

            await WipeoutTestConfigs();
            await AddTestConfigsToDevice(testConfigs);
        }

        private async Task WipeoutTestConfigs()
        {
            Byte[] data = new Byte[] { 1 };

            await Adapter.SendBytesToDevice(
                Session,
                PpmGattServices.PPM_TEST_CONFIG_SERVICE, PpmGattCharacteristics.TESTCONFIG_COMMAND, PpmGattCharacteristics.TESTCONFIG_LENGTH, PpmGattCharacteristics.TESTCONFIG_DATA,
                (byte)TestConfigLECommand.WIPEOUT, data);
        }

        private async Task AddTestConfigsToDevice(List<IPpmTestConfig> testConfigs)
        {
            foreach (var testConfig in testConfigs)
            {
                await AddTestConfigToDevice(testConfig);
            }
        }

        private async Task AddTestConfigToDevice(IPpmTestConfig testConfig)
        {
            var bytes = _serializer.Serialize(testConfig.CreateDataModel(), PpmBinarySerializerVersion);

            await Adapter.SendBytesToDevice(Session,
                PpmGattServices.PPM_TEST_CONFIG_SERVICE, PpmGattCharacteristics.TESTCONFIG_COMMAND, PpmGattCharacteristics.TESTCONFIG_LENGTH, PpmGattCharacteristics.TESTCONFIG_DATA,
                (byte)TestConfigLECommand.ADD, bytes);
        }

        /// <summary>
        /// Skips when the cache is not loaded or already holds the id, so a config is never listed
        /// twice.
        /// </summary>
        private async Task AddTestConfigToDeviceCache(IPpmTestConfig testConfig)
        {
            await _deviceCacheSemaphore.WaitAsync();
            try
            {
                if (_deviceCache == null || _deviceCache.Any(x => x.Id == testConfig.Id))
                {
                    return;
                }

                _deviceCache.Add(testConfig);
                // Saving re-reads the stats, so the snapshot's stats reflect the device after the
                // add.
                await SaveDeviceCacheInfo();
            }
            finally
            {
                _deviceCacheSemaphore.Release();
            }
        }

        public virtual async Task DeleteTestConfig(Guid id)
        {
            if (!await ContainsTestConfigInternal(id))
            {
                return;
            }

            var currentTestConfig = await GetCurrentTestConfigInternal();

            // A null current config (id not on the list) allows the delete to proceed.
            if (currentTestConfig != null && id == currentTestConfig.Id)
            {
                throw new DeleteCurrentlySetTestConfigurationException();
            }

            await RemoveTestConfigFromDevice(id);
            await RemoveTestConfigFromDeviceCache(id);

            Hub.Publish(new TestConfigDeleted());
        }

        private async Task RemoveTestConfigFromDevice(Guid id)
        {
            // The payload is the serialized id alone; the opcode is passed separately to
            // SendBytesToDevice.
            var bytes = _serializer.Serialize(id, PpmBinarySerializerVersion);

            await Adapter.SendBytesToDevice(Session,
                PpmGattServices.PPM_TEST_CONFIG_SERVICE, PpmGattCharacteristics.TESTCONFIG_COMMAND, PpmGattCharacteristics.TESTCONFIG_LENGTH, PpmGattCharacteristics.TESTCONFIG_DATA,
                (byte)TestConfigLECommand.DELETE_BY_ID, bytes);
        }

        private async Task RemoveTestConfigFromDeviceCache(Guid id)
        {
            await _deviceCacheSemaphore.WaitAsync();
            try
            {
                if (_deviceCache == null)
                {
                    return;
                }

                var testConfig = _deviceCache.FirstOrDefault(x => x.Id == id);

                if (testConfig == null)
                {
                    return;
                }

                _deviceCache.Remove(testConfig);
                // Saving re-reads the stats, so the snapshot's stats reflect the device after the
                // delete.
                await SaveDeviceCacheInfo();
            }
            finally
            {
                _deviceCacheSemaphore.Release();
            }
        }

        public virtual async Task<TestConfigStats> GetTestConfigStats()
        {
            return await GetTestConfigStatsInternal();
        }

        #endregion

        #region IDisposalable

        public override void Dispose()
        {
            // Stops receiving live-measurement messages before the base class is disposed.
            _liveMeasurementTestConfigChangedSubscription?.Dispose();

            base.Dispose();
        }

        #endregion

        /// <summary>
        /// Treats two configs as equal when their Ids match, whatever their other contents.
        /// </summary>
        private class TestConfigEqualityComparer : IEqualityComparer<IPpmTestConfig>
        {
            public bool Equals(IPpmTestConfig x, IPpmTestConfig y)
            {
                return x.Id == y.Id;
            }

            public int GetHashCode(IPpmTestConfig obj)
            {
                return obj.Id.GetHashCode();
            }
        }
    }
}
