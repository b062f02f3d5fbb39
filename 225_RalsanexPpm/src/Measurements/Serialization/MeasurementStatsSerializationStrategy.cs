/*
 * Stores measurement statistics in a 4-byte slot, either two 16-bit counts or 4 filler bytes for
 * MeasurementStats.Empty. On reading, a first byte of 255 selects the empty form.
 */
using System.IO;
using Ralsanex.Opm.Measurements;
using Ralsanex.Ppm.Serialization;

namespace Ralsanex.Ppm.Measurements.Serialization
{
    internal class MeasurementStatsSerializationStrategy : ISerializationStrategy<MeasurementStats>
    {
        public MeasurementStats Deserialize(BinaryReader reader, byte version = 0)
        {
            if (reader.PeekByte() != 255)
            {
                return new MeasurementStats
                {
                    MeasurementCount = reader.ReadUInt16(),
                    NewMeasurementCount = reader.ReadUInt16()
                };
            }

            // The whole 4-byte slot is consumed in both branches, so the next record starts at the
            // same offset either way.
            reader.ReadBytes(4);
            return MeasurementStats.Empty;
        }

        public void Serialize(MeasurementStats model, byte version, BinaryWriter writer)
        {
            // Only a value equal to Empty is stored as filler. Every other value is written as its
            // two counts.
            if (!model.Equals(MeasurementStats.Empty))
            {
                writer.Write(model.MeasurementCount);
                writer.Write(model.NewMeasurementCount);
            }
            else
            {
                writer.Pad(4);
            }
        }
    }
}
