/*
 * Reads and writes one channel's record in a binary stream: an index byte, then a flags byte
 * holding direction, signal and active state at bit positions 0, 1 and 2, then a count byte
 * followed by that many wavelength records, which the injected wavelength strategy handles.
 * Deserialize and Serialize mirror each other field for field, so a change to the order or width
 * of any field in one needs the same change in the other.
 */
using System.Collections.ObjectModel;
using System.IO;
using Ralsanex.Common.ByteUtil;
using Ralsanex.Opm.Measurements;
using Ralsanex.Ppm.Serialization;

namespace Ralsanex.Ppm.Measurements.Serialization
{
    internal class ChannelMeasurementSerializationStrategy : ISerializationStrategy<ChannelMeasurement>
    {
        private readonly ISerializationStrategy<WavelengthMeasurement> _wavelengthMeasurementStrategy;

        public ChannelMeasurementSerializationStrategy(ISerializationStrategy<WavelengthMeasurement> wavelengthMeasurementStrategy)
        {
            _wavelengthMeasurementStrategy = wavelengthMeasurementStrategy;
        }

        public ChannelMeasurement Deserialize(BinaryReader reader, byte version = 0)
        {
            var index = reader.ReadByte();
            var flags = reader.ReadByte();
            // Each bit position read here must match the position used for the same field in
            // Serialize.
            var direction = (Direction) flags.GetBit(0);
            var signal = (Signal) flags.GetBit(1);
            var isActive = flags.GetBool(2);

            var wavelengthMeasurements = DeserializeWavelengthMeasurements(reader, version);
            return new ChannelMeasurement
            {
                Index = index,
                Direction = direction,
                Signal = signal,
                IsActive = isActive,
                WavelengthMeasurements = wavelengthMeasurements
            };
        }

        private Collection<WavelengthMeasurement> DeserializeWavelengthMeasurements(BinaryReader reader, byte version)
        {
            var collection = new Collection<WavelengthMeasurement>();
            // The count is a single byte, so a channel record holds at most 255 wavelength
            // readings.
            var numberOfMeasurements = reader.ReadByte();
            for (var i = 0; i < numberOfMeasurements; i++)
            {
                // The caller's version is passed down unchanged, so nested records are read with
                // the same format version as their parent.
                var model = _wavelengthMeasurementStrategy.Deserialize(reader, version);
                collection.Add(model);
            }

            return collection;
        }

        public void Serialize(ChannelMeasurement model, byte version, BinaryWriter writer)
        {
            // System.Convert.ToByte throws an overflow exception if the index is outside 0 to 255,
            // so a bad value fails here instead of being truncated.
            writer.Write(System.Convert.ToByte(model.Index));
            byte flags = 0;
            flags = flags.AddBits(0, (byte) model.Direction);
            flags = flags.AddBits(1, (byte) model.Signal);
            flags = flags.AddBool(2, model.IsActive);
            writer.Write(flags);

            // The count is written before the records so Deserialize knows how many to read back.
            writer.Write(System.Convert.ToByte(model.WavelengthMeasurements.Count));
            foreach (var measurement in model.WavelengthMeasurements)
            {
                _wavelengthMeasurementStrategy.Serialize(measurement, version, writer);
            }
        }
    }
}
