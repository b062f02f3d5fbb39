using Ralsanex.Common.Persistence;

namespace Ralsanex.Opm.AppSettings.Repositories
{
    public interface IAppSettingStore : IStore<AppSettingDataModel, string>
    {
    }
}
