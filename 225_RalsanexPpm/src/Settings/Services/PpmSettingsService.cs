/*
 * Reads and writes device settings over GATT characteristics of the settings service, using the
 * binary serializer to convert between byte arrays and models. Synchronize runs its steps in a
 * fixed order: read the network settings, stamp them with the phone id and current local time,
 * write them back, then request a copy of measurements when the device reports any. The phone id
 * is created once from random GUID bytes and kept in the app setting repository. Its public
 * methods are virtual so the exception-handling subclass can wrap each of them.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Easy.MessageHub;

using Ralsanex.Common.Messages;
using Ralsanex.Opm.AppSettings.Repositories;
using Ralsanex.Opm.Settings;
using Ralsanex.Opm.Settings.Services;
using Ralsanex.Opm.Measurements.Services;
using Ralsanex.Opm.Services;
using Ralsanex.Ppm.Devices;
using Ralsanex.Ppm.Devices.Communication;
using Ralsanex.Ppm.Serialization;
using Ralsanex.Ppm.Services;

namespace Ralsanex.Ppm.Settings.Services
{
    internal class PpmSettingsService : PpmDeviceServiceBase, ISettingsService
    {
        private readonly IPpmBinarySerializer _serializer;
        private readonly IAppSettingRepository _appSettingRepository;

        public PpmSettingsService(IPpmSession session, ICommunicationAdapter adapter, IMessageHub hub,
            IPpmBinarySerializer serializer, IAppSettingRepository appSettingRepository)
            : base(session, adapter, hub)
        {
            _serializer = serializer;
            _appSettingRepository = appSettingRepository;
        }

        /// <summary>
        /// Returns whatever the serializer decodes from the module settings characteristic; a
        /// CommunicationException is not caught here.
        /// </summary>
        public virtual async Task<ModuleSettings> PullSettings()
        {
            var data = await Adapter.GetValue(Session, PpmGattServices.PPM_SETTINGS_SERVICE, PpmGattCharacteristics.MODULE_SETTINGS);
            return _serializer.Deserialize<ModuleSettings>(data);
        }

        public virtual async Task PushSettings(ModuleSettings settings)
        {
            var data = _serializer.Serialize(settings);
            await Adapter.SetValue(Session, PpmGattServices.PPM_SETTINGS_SERVICE, PpmGattCharacteristics.MODULE_SETTINGS, data);
        }

        public virtual async Task Synchronize()
        {
            var networkSettings = await PullNetworkSettings();
            // The stored phone id replaces whatever id the device reported.
            networkSettings.PhoneId = await GetPhoneId();
            // Values assigned to .LocalTime and .LocalTimeOffset needs to be in sync
            // This way when the module re-create a local time it won't be off
            var now = DateTimeOffset.Now;
            networkSettings.LocalTime = now.LocalDateTime;
            // Both values come from the same source so the meter can rebuild local time from them;
            // they are read at one instant.
            networkSettings.LocalTimeOffset = now.Offset;

            // Writing back must finish before the measurement copy starts, because both steps go
            // through the same session.
            await PushNetworkSettings(networkSettings);

            await CopyAllMeasurements();
        }
        
        private async Task CopyAllMeasurements()
        {
            // Goes through the session's measurement service, cast to IMeasurementService to reach
            // GetMeasurementStats.
            var stats = await ((IMeasurementService)Session.PpmMeasurementService).GetMeasurementStats();

            // A count of zero skips the request, so no copy handler runs.
            if (stats.MeasurementCount > 0)
            {
                // Awaits the handler's response before Synchronize completes.
                await Hub.RequestAsync<CopyAllMeasurementsRequest, object>(new CopyAllMeasurementsRequest { MeasurementsCount = stats.MeasurementCount });
            }
        }

        private async Task<NetworkSettings> PullNetworkSettings()
        {
            var data = await Adapter.GetValue(Session, PpmGattServices.PPM_SETTINGS_SERVICE, PpmGattCharacteristics.NETWORK_SETTINGS);
            return _serializer.Deserialize<NetworkSettings>(data);
        }

        private async Task<long> GetPhoneId()
        {
            var phoneIdAppSetting = await _appSettingRepository.GetById<long>(
                _appSettingRepository.PhoneIdId, _appSettingRepository.PhoneIdDefaultValue);

            // A value equal to the default means no id has been generated yet; once one is saved,
            // later calls reuse it.
            if (phoneIdAppSetting.Value == _appSettingRepository.PhoneIdDefaultValue)
            {
                var guid = Guid.NewGuid();
                // Takes bytes 8 to 15 of a new GUID as a random 64-bit id.
                phoneIdAppSetting.Value = BitConverter.ToInt64(guid.ToByteArray(), 8);

                await _appSettingRepository.Save(phoneIdAppSetting);
            }

            return phoneIdAppSetting.Value;
        }

        private async Task PushNetworkSettings(NetworkSettings settings)
        {
            var data = _serializer.Serialize(settings);
            await Adapter.SetValue(Session, PpmGattServices.PPM_SETTINGS_SERVICE, PpmGattCharacteristics.NETWORK_SETTINGS, data);
        }

        public virtual async Task PerformOffsetNulling()
        {
            // Writes the single byte 1 to the offset nulling characteristic.
            await Adapter.SetValue(Session, PpmGattServices.PPM_SETTINGS_SERVICE, PpmGattCharacteristics.OFFSET_NULLING, (byte)1);
        }

        public virtual Task<List<byte>> GetAutoShutoffDelays()
        {
            // Returns the same static list instance on every call, so a caller that changes it
            // changes it for all callers.
            return Task.FromResult(AutoShutoffDelays);
        }

        /// <summary>
        /// The delay values offered for ModuleSettings.AutoShutoffDelay.
        /// </summary>
        private static readonly List<byte> AutoShutoffDelays = new List<byte>
        {
            0,
            2,
            5,
            15,
            30
        };
    }
}
