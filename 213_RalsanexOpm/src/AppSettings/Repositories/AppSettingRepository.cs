using System.Threading.Tasks;
using Newtonsoft.Json;
using Ralsanex.Opm.Measurements;

namespace Ralsanex.Opm.AppSettings.Repositories
{
    public class AppSettingRepository : IAppSettingRepository
    {
        private readonly IAppSettingStore _store;

        public AppSettingRepository(IAppSettingStore store)
        {
            _store = store;
        }

        public string SimulatorIsEnabledId => "SimulatorIsEnabled";
        public bool SimulatorIsEnabledDefaultValue => false;
        public string GeolocationIsEnabledId => "GeolocationIsEnabled";
        public bool GeolocationIsEnabledDefaultValue => false;
        public string IsAutomaticJsonEnabledId => "IsAutomaticJsonEnabled";
        public bool IsAutomaticJsonEnabledDefaultValue => false;
        public string IdentificationId => "Identification";
        public Identification IdentificationDefaultValue => new Identification();
        public string MeasurementIndexId => "MeasurementIndex";
        public int MeasurementIndexDefaultValue => 1;
        public string PhoneIdId => "PhoneId";
        public long PhoneIdDefaultValue => 0;
        public string PowerUnitId => "PowerUnit";

        public async Task<AppSetting<T>> GetById<T>(string id, T defaultValue)
        {
            var data = await _store.ReadById(id);
            return new AppSetting<T>
            {
                Id = id,
                Value = data == null ? defaultValue : JsonConvert.DeserializeObject<T>(data.Json)
            };
        }

        public async Task Save<T>(AppSetting<T> appSetting)
        {
            await _store.Upsert(new AppSettingDataModel { Id = appSetting.Id, Json = JsonConvert.SerializeObject(appSetting.Value) });
        }

        public async Task Delete(AppSetting appSetting)
        {
            await _store.Delete(new AppSettingDataModel { Id = appSetting.Id });
        }
    }
}
