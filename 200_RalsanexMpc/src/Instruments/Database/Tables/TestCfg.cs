/*
 * SQLite row for a named test configuration. Mode stores the measure mode as an int, and
 * MeasureMode casts it in both directions. Wavelengths is not a column: DbService fills it from
 * TestCfgWvl rows whose CfgID equals ID, and writes those rows when the configuration is saved.
 */
using System.Collections.Generic;
using SQLite;
using Ralsanex.Mpc.Instruments.Models;
using Ralsanex.Mpc.Instruments.Optical;

namespace Ralsanex.Mpc.Instruments.Database.Tables
{
    [Table("TestCfg")]
    public class TestCfg : ITestCfg
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public string Name { get; set; }
        public int Mode { get; set; }
        [Ignore]
        public List<ITestCfgWvl> Wavelengths { get; set; }
        [Ignore]
        public KernosPMMeasureMode MeasureMode
        {
            get { return (KernosPMMeasureMode)Mode; }
            set { Mode = (int)value; }
        }
    }
}
