/*
 * SQLite row for a known instrument, found by ID, serial or custom name. Type stores the detector
 * kind as an int; Kind and Model are derived from it and marked Ignore, so they are not stored.
 */
using System;
using SQLite;

using Ralsanex.Mpc.Instruments.Models;
using Ralsanex.Mpc.Instruments.Optical;

namespace Ralsanex.Mpc.Instruments.Database.Tables
{
    [Table("Device")]
    public class Device: IDevice
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public string Serial { get; set; }
        public string CustomName { get; set; }
        public int Type { get; set; }
        [Ignore]
        public string Model { get { return Kind.GetMpc100ModelName(); } }
        [Ignore]
        public DetectorKind Kind { get { return (DetectorKind)Type; } }
    }
}
