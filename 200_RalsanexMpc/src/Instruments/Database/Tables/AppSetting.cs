/*
 * SQLite row for a named string setting. ID is assigned on insert, and Name is the key used to
 * replace a setting whose ID isn't found.
 */
using SQLite;

using Ralsanex.Mpc.Instruments.Models;

namespace Ralsanex.Mpc.Instruments.Database.Tables
{
    [Table("AppSetting")]
    public class AppSetting: IAppSetting
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
