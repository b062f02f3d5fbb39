using Ralsanex.Common.Persistence.SQLite;

namespace Ralsanex.Opm.AppSettings.Repositories
{
    public class AppSettingStore : SQLiteStoreBase<AppSettingDataModel, string>, IAppSettingStore
    {
        public AppSettingStore(ISQLiteProvider sqlite)
            : base(sqlite)
        {
        }
    }
}
