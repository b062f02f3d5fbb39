using System.Threading.Tasks;
using Ralsanex.Opm.Measurements;

namespace Ralsanex.Opm.AppSettings.Repositories
{
    /// <summary>
    /// The application's settings by id; a setting never saved reads as its default value.
    /// </summary>
    public interface IAppSettingRepository
    {
        string SimulatorIsEnabledId { get; }
        bool SimulatorIsEnabledDefaultValue { get; }
        string GeolocationIsEnabledId { get; }
        bool GeolocationIsEnabledDefaultValue { get; }
        string IsAutomaticJsonEnabledId { get; }
        bool IsAutomaticJsonEnabledDefaultValue { get; }
        string IdentificationId { get; }
        Identification IdentificationDefaultValue { get; }
        string MeasurementIndexId { get; }
        int MeasurementIndexDefaultValue { get; }
        string PhoneIdId { get; }
        long PhoneIdDefaultValue { get; }
        string PowerUnitId { get; }

        Task<AppSetting<T>> GetById<T>(string id, T defaultValue);
        Task Save<T>(AppSetting<T> appSetting);
        Task Delete(AppSetting appSetting);
    }
}
