using Ralsanex.Common.Models;
using SQLite;

namespace Ralsanex.Opm.AppSettings
{
    /// <summary>
    /// A stored setting: its value as JSON.
    /// </summary>
    public class AppSettingDataModel : IIdentity<string>
    {
        [PrimaryKey]
        public string Id { get; set; }

        public string Json { get; set; }
    }
}
