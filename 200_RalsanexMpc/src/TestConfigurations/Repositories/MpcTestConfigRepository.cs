/*
 * Repository for MPC test configs. It turns stored data models into MpcTestConfig objects and
 * back. It also keeps the id of the last used config as an app setting. A config counts as the
 * default when its id is the store's default id. When no last-used id has been saved, the default
 * config is returned.
 */
using System;
using System.Threading.Tasks;
using Easy.MessageHub;
using Ralsanex.Common.Repositories;
using Ralsanex.Opm.AppSettings;
using Ralsanex.Opm.AppSettings.Repositories;

namespace Ralsanex.Mpc.TestConfigurations.Repositories
{
    internal class MpcTestConfigRepository : RepositoryBase<IMpcTestConfig, MpcTestConfigDataModel, Guid>,
        IMpcTestConfigRepository
    {
        /// <summary>
        /// Key of the app setting that holds the last used config's id.
        /// </summary>
        internal const string LastMpcTestConfigUsedSettingId = "LastMpcTestConfigUsed";

        private readonly IAppSettingRepository _appSettingRepository;

        public MpcTestConfigRepository(IMpcTestConfigStore store, IMessageHub hub,
            IAppSettingRepository appSettingRepository)
            : base(store, hub)
        {
            _appSettingRepository = appSettingRepository;
        }

        protected override MpcTestConfigDataModel ToDataModel(IMpcTestConfig testConfig)
        {
            return testConfig.CreateDataModel();
        }

        protected override Task<IMpcTestConfig> ToModel(MpcTestConfigDataModel testConfigData)
        {
            // Only the config with the store's fixed default id is marked as default.
            var isDefault = testConfigData.Id == MpcTestConfigStore.DefaultTestConfigGuid;
            return
                Task.FromResult<IMpcTestConfig>(new MpcTestConfig(testConfigData, isDefault, this));
        }

        public async Task<IMpcTestConfig> GetLastMpcTestConfigUsed()
        {
            var lastMpcTestConfigUsedGuid = await _appSettingRepository
                .GetById(LastMpcTestConfigUsedSettingId, Guid.Empty);

            // An unset setting reads as Guid.Empty, the fallback given above, and then the default
            // config's id is used instead.
            return await GetById(lastMpcTestConfigUsedGuid.Value != Guid.Empty
                ? lastMpcTestConfigUsedGuid.Value
                : MpcTestConfigStore.DefaultTestConfigGuid);
        }

        public async Task SaveLastMpcTestConfigUsed(IMpcTestConfig testConfig)
        {
            // Only the id is stored. GetLastMpcTestConfigUsed reloads the config by that id.
            await _appSettingRepository
                .Save(new AppSetting<Guid>
                {
                    Id = LastMpcTestConfigUsedSettingId,
                    Value = testConfig.Id
                });
        }
    }
}
