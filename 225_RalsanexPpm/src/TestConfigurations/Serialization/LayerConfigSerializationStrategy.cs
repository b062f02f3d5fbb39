/*
 * Reads and writes one fixed-size layer slot: a 16-byte name field, a standard byte, one padding
 * byte and three threshold blocks handled by the injected strategy. An empty slot is written as 36
 * bytes of padding and is recognised on read by a leading byte of 255, which makes Deserialize
 * return null. Both forms must be the same size, so the three threshold blocks together must take
 * 18 bytes.
 */
using Ralsanex.Common.Enums;
using Ralsanex.Ppm.Serialization;
using System;
using System.IO;

namespace Ralsanex.Ppm.TestConfigurations.Serialization
{
    internal class LayerConfigSerializationStrategy : ISerializationStrategy<LayerConfigDataModel>
    {
        private readonly ISerializationStrategy<PpmThresholdsDataModel> _channelConfigStrategy;

        public LayerConfigSerializationStrategy(ISerializationStrategy<PpmThresholdsDataModel> channelConfigStrategy)
        {
            _channelConfigStrategy = channelConfigStrategy;
        }

        public LayerConfigDataModel Deserialize(BinaryReader reader, byte version = 0)
        {
            if (reader.PeekByte() != 255)
            {
                LayerConfigDataModel config = new LayerConfigDataModel();
                // Consumes the name field so the reader is positioned at the standard byte;
                // Standard is taken from that byte, not from the text.
                string name = reader.ReadString(16);
                config.Standard = (Measurements.LayerStandard)reader.ReadByte();
                reader.ReadByte(); // Padding

                config.UpstreamPowerThresholds = _channelConfigStrategy.Deserialize(reader, version);
                config.DownstreamPowerThresholds = _channelConfigStrategy.Deserialize(reader, version);
                config.DownstreamLossThresholds = _channelConfigStrategy.Deserialize(reader, version);

                return config;
            }

            reader.ReadBytes(36);
            return null;
        }

        public void Serialize(LayerConfigDataModel model, byte version, BinaryWriter writer)
        {
            if (model != null)
            {
                // The name field holds the standard's description in upper case, fitted to 16
                // bytes.
                writer.Write(model.Standard.GetDescription().ToUpper(), 16);
                writer.Write((byte)model.Standard);
                writer.Pad(1);

                _channelConfigStrategy.Serialize(model.UpstreamPowerThresholds, version, writer);
                _channelConfigStrategy.Serialize(model.DownstreamPowerThresholds, version, writer);
                _channelConfigStrategy.Serialize(model.DownstreamLossThresholds, version, writer);
            }
            else
            {
                writer.Pad(36);
            }
        }
    }
}
