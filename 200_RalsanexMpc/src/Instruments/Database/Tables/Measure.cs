/*
 * Maps one stored measurement to a row of the SQLite Measure table, keeping enum values in plain
 * integer columns with typed wrapper properties. Equality and hashing look only at wavelength,
 * mode, power and timestamp. Rows with different IDs, names or labels can therefore still count as
 * equal.
 */
using System;
using System.Xml.Serialization;
using Ralsanex.Mpc.Instruments.Models;
using Ralsanex.Mpc.Instruments.Optical;
using SQLite;

namespace Ralsanex.Mpc.Instruments.Database.Tables
{
    [Table("Measure")]
    public class Measure : IMeasure, IEquatable<IMeasure>
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        public string Name { get; set; }

        public string OltsKey { get; set; }

        public string Label { get; set; }

        public DateTime DateTime { get; set; }

        public int DeviceID { get; set; }

        public int Kind { get; set; }

        /// <summary>
        /// Not stored; it reads and writes the Kind column through a cast, so setting either
        /// property changes the other.
        /// </summary>
        [Ignore]
        public DetectorKind DetectorKind
        {
            get { return (DetectorKind)Kind; }
            set { Kind = (int)value; }
        }

        public int Mode { get; set; }

        [Ignore]
        public KernosPMMeasureMode MeasureMode
        {
            get { return (KernosPMMeasureMode)Mode; }
            set { Mode = (int)value; }
        }

        public int Wvl { get; set; }

        public double Power { get; set; }

        public double RefPower { get; set; }

        public double MinFail { get; set; }

        public double MaxFail { get; set; }

        public override int GetHashCode()
        {
            // Overflow in the multiply-add chain wraps around instead of throwing.
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + Wvl;
                hash = hash * 31 + Mode;
                // Zero maps to 0 so that 0.0 and -0.0, which compare equal under ==, also hash
                // alike.
                hash = hash * 31 + (Power == 0 ? 0 : Power.GetHashCode());
                hash = hash * 31 + DateTime.GetHashCode();
                return hash;
            }
        }

        public bool Equals(IMeasure other)
        {
            return other != null
                && other.Wvl == Wvl
                && other.MeasureMode == MeasureMode
                && other.Power == Power
                && other.DateTime == DateTime;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as IMeasure);
        }

        public static bool Equals(IMeasure obj1, IMeasure obj2)
        {
            // The same reference, including both null, is equal, and exactly one null is unequal.
            // Otherwise the first operand's Equals decides.
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 == null || obj2 == null) return false;
            return obj1.Equals(obj2);
        }
    }
}
