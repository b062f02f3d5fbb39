using System;
using System.IO;
using System.Text;

namespace Ralsanex.Otdr.Instrument.Eeprom
{
    /// <summary>
    /// Reads the binary image of the calibration EEPROM: little-endian values and one-byte
    /// characters, each record preceded by its format version, which is kept in
    /// <see cref="Versions"/>.
    /// </summary>
    internal sealed class EepromBinaryReader : BinaryReader
    {
        private readonly EepromVersions versions = new EepromVersions();

        public EepromBinaryReader(Stream input)
            : base(input, Encoding.ASCII, true)
        {
        }

        public EepromVersions Versions
        {
            get { return versions; }
        }

        /// <summary>
        /// A value stored as a single-precision float, rounded to the given resolution so that,
        /// for example, a 10 ns pulse reads back as 1e-8 and not as the float nearest to it.
        /// </summary>
        public double ReadSingle(double resolution)
        {
            double value = ReadSingle();
            if (double.IsNaN(value) || double.IsInfinity(value) || resolution <= 0)
                return value;
            double steps = Math.Round(value / resolution);
            // Divided by the whole number of steps per unit, so that 1000 steps of 1e-10 give
            // exactly 1e-7.
            return resolution < 1 ? steps / Math.Round(1 / resolution) : steps * resolution;
        }
    }
}
