/*
 * SQLite row for one reference power value. It belongs to a device through DeviceID, a Device row
 * ID, and to a wavelength through Wvl, and is read back per device.
 */
using SQLite;

using Ralsanex.Mpc.Instruments.Models;

namespace Ralsanex.Mpc.Instruments.Database.Tables
{
    [Table("RefPower")]
    public class RefPower: IRefPower
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public int DeviceID { get; set; }
        public int Wvl { get; set; }
        public double Value { get; set; }
    }
}
