/*
 * Reads and writes one wavelength reading as 5 bytes: a 16-bit wavelength, a validity byte, and a
 * signed 16-bit value converted to and from a double by ShortToDouble and DoubleToShort.
 */
using System.IO;
using Ralsanex.Common.Conversion;
using Ralsanex.Opm.Measurements;
using Ralsanex.Ppm.Serialization;

namespace Ralsanex.Ppm.Measurements.Serialization
{
    internal class WavelengthMeasurementSerializationStrategy : ISerializationStrategy<WavelengthMeasurement>
    {
        public WavelengthMeasurement Deserialize(BinaryReader reader, byte version = 0)
        {
            var wavelength = reader.ReadUInt16();
            var validity = (Validity) reader.ReadByte();
            // The stored value fits in 16 bits, so a double comes back only with the precision
            // those conversion helpers keep.
            var value = reader.ReadInt16().ShortToDouble();
            
            return new WavelengthMeasurement
            {
                Wavelength = wavelength, 
                Validity = validity,
                Value = value
            };
        }

        public void Serialize(WavelengthMeasurement model, byte version, BinaryWriter writer)
        {
            // Convert.ToUInt16 throws if the wavelength is outside 0 to 65535.
            writer.Write(System.Convert.ToUInt16(model.Wavelength));
            writer.Write((byte)model.Validity);
            writer.Write(model.Value.DoubleToShort());
        }
    }
}
