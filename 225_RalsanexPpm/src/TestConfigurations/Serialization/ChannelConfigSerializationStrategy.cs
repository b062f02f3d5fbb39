/*
 * Reads and writes a thresholds model as a fixed six-byte record: a 16-bit wavelength, then a
 * minimum and a maximum converted between double and short by ConversionHelper. A null model fills
 * the same six bytes.
 */
using System;
using System.IO;
using Ralsanex.Common.Conversion;
using Ralsanex.Ppm.Serialization;

namespace Ralsanex.Ppm.TestConfigurations.Serialization
{
    internal class ChannelConfigSerializationStrategy : ISerializationStrategy<PpmThresholdsDataModel>
    {
        public PpmThresholdsDataModel Deserialize(BinaryReader reader, byte version = 0)
        {
            // A first byte of 255 marks an empty record. Peeking leaves that byte unread, so the
            // reads below start at the record's first byte.
            if (reader.PeekByte() != 255)
            {
                return new PpmThresholdsDataModel
                {
                    Wavelength = reader.ReadInt16(),
                    Minimum = ConversionHelper.ShortToDouble(reader.ReadInt16()),
                    Maximum = ConversionHelper.ShortToDouble(reader.ReadInt16())
                };
            }

            reader.ReadBytes(6);
            return null;
        }

        public void Serialize(PpmThresholdsDataModel model, byte version, BinaryWriter writer)
        {
            if (model != null)
            {
                // Convert.ToInt16 throws OverflowException for a wavelength outside the short
                // range.
                writer.Write(Convert.ToInt16(model.Wavelength));
                writer.Write(ConversionHelper.DoubleToShort(model.Minimum));
                writer.Write(ConversionHelper.DoubleToShort(model.Maximum));
            }
            else
            {
                writer.Pad(6);
            }
        }
    }
}
