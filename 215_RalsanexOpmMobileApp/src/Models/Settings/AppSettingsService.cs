/*
 * Stores two app settings through the settings repository: a flag telling whether permissions have
 * been disclosed, and the Identification values. Reads pass a default to GetById, so before any
 * save ArePermissionsDisclosed yields false and GetIdentifiers yields the repository's
 * IdentificationDefaultValue.
 */
using Ralsanex.Opm.AppSettings;
using Ralsanex.Opm.AppSettings.Repositories;
using Ralsanex.Opm.Measurements;
using System.Threading.Tasks;

namespace Ralsanex.Opm.MobileApp.Models.Settings
{
    public class AppSettingsService : IAppSettingsService
    {
        /// <summary>
        /// This key is public so other code can refer to the same setting. Changing it leaves flags
        /// saved earlier under the old key, so the disclosure would read as false again.
        /// </summary>
        public const string ArePermissionsDisclosedId = "PermissionDisclosedV1";

        private readonly IAppSettingRepository _settingsRepository;
        public AppSettingsService(IAppSettingRepository appSettingsRepository)
        {
            _settingsRepository = appSettingsRepository;
        }

        public async Task<bool> ArePermissionsDisclosed()
        {
            var setting = await _settingsRepository.GetById<bool>(ArePermissionsDisclosedId, false);
            return setting.Value;
        }

        public async Task SetPermissionsAsDisclosed()
        {
            var setting = new AppSetting<bool>
            {
                Id = ArePermissionsDisclosedId,
                Value = true
            };

            await _settingsRepository.Save(setting);
        }

        public async Task<Identification> GetIdentifiers()
        {
            var persistedSetting = await _settingsRepository.GetById(_settingsRepository.IdentificationId,
                _settingsRepository.IdentificationDefaultValue);
            return persistedSetting.Value;
        }
        
        public async Task SetIdentifiers(Identification value)
        {
            var persistedSetting = new AppSetting<Identification>
            {
                Id = _settingsRepository.IdentificationId,
                Value = value
            };
            await _settingsRepository.Save(persistedSetting);
        }
    }
}
