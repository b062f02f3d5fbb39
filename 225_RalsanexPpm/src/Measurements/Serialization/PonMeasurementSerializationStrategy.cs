/*
 * Reads and writes a PON measurement as a fixed 184-byte block. The block holds a schema version
 * byte, an extra 4-byte value when the schema is 2 or higher, a channel count byte with that many
 * channel records from the injected strategy, and padding up to 184. Both methods note the stream
 * position at the start and pad or skip the rest, so the block always has the same length whatever
 * its contents. This relies on the base stream being able to report its Position.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using Ralsanex.Ppm.Serialization;

namespace Ralsanex.Ppm.Measurements.Serialization
{
    internal class PonMeasurementSerializationStrategy : ISerializationStrategy<PonMeasurement>
    {
        /// <summary>
        /// Schema versions from 2 on carry an extra 4-byte value after the version byte.
        /// </summary>
        private static readonly int CalibrationDateMinimumSchemaVersion = 2;

        // In total, 184 bytes for every format version
        
        private static readonly int Size = 184;

        private readonly ISerializationStrategy<ChannelMeasurement> _channelMeasurementStrategy;

        public PonMeasurementSerializationStrategy(ISerializationStrategy<ChannelMeasurement> channelMeasurementStrategy)
        {
            _channelMeasurementStrategy = channelMeasurementStrategy;
        }

        public PonMeasurement Deserialize(BinaryReader reader, byte version = 0)
        {
            var startingPosition = reader.BaseStream.Position;
            var schemaVersion = reader.ReadByte();
            
            if (schemaVersion >= CalibrationDateMinimumSchemaVersion)
            {
                // The 4-byte value is read only to move past it. It is not stored on the model.
                reader.ReadUInt32();
            }

            var channelMeasurements = DeserializeChannelMeasurements(reader, version);

            // Example: schema 2 with one channel of two wavelength readings uses
            // 1+4+1+(1+1+1+2×5)=19 bytes, so 165 bytes are skipped. If the contents went past 184,
            // the count would be negative, and ReadBytes throws on a negative count.
            var padding = Size - (int) (reader.BaseStream.Position - startingPosition);
            reader.ReadBytes(padding);
            
            var ponMeasurement = new PonMeasurement
            {
                SchemaVersion = schemaVersion,
                ChannelMeasurements = channelMeasurements
            };
            
            return ponMeasurement;
        }

        private Collection<ChannelMeasurement> DeserializeChannelMeasurements(BinaryReader reader, byte version)
        {
            var scollection = new Collection<ChannelMeasurement>();
            // The channel count is one byte, so at most 255 channel records can be stored.
            var numberOfChannelMeasurement = reader.ReadByte();
            for (var i = 0; i < numberOfChannelMeasurement; i++)
            {
                var model = _channelMeasurementStrategy.Deserialize(reader, version);
                scollection.Add(model);
            }

            return scollection;
        }

        /// <summary>
        /// This writes zero for the 4-byte value that Deserialize skips for schemas of version 2 and
        /// above.
        /// </summary>
        public void Serialize(PonMeasurement model, byte version, BinaryWriter writer)
        {
            var startingPosition = writer.BaseStream.Position;
            writer.Write(System.Convert.ToByte(model.SchemaVersion));
            // The same version threshold as in Deserialize decides whether the 4-byte value is
            // present, so reader and writer agree on the layout.
            if (System.Convert.ToByte(model.SchemaVersion) >= CalibrationDateMinimumSchemaVersion)
            {
                writer.Write((uint) 0);
            }
            writer.Write(System.Convert.ToByte(model.ChannelMeasurements.Count));
            foreach (var measurement in model.ChannelMeasurements)
            {
                _channelMeasurementStrategy.Serialize(measurement, version, writer);
            }

            // Padding is measured from where this block started, so the block takes up exactly 184
            // bytes on the stream.
            var padding = Size - (int) (writer.BaseStream.Position - startingPosition);
            writer.Pad( padding);
        }
    }
}
