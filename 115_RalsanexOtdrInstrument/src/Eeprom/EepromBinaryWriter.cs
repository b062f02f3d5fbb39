using System.IO;
using System.Text;

namespace Ralsanex.Otdr.Instrument.Eeprom
{
    /// <summary>
    /// Writes the binary image of the calibration EEPROM that <see cref="EepromBinaryReader"/>
    /// reads; a record type is written in the version <see cref="Versions"/> gives, else in its
    /// newest one.
    /// </summary>
    internal sealed class EepromBinaryWriter : BinaryWriter
    {
        private readonly EepromVersions versions = new EepromVersions();

        public EepromBinaryWriter(Stream output)
            : base(output, Encoding.ASCII, true)
        {
        }

        public EepromVersions Versions
        {
            get { return versions; }
        }
    }
}
