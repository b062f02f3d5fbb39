/*
 * Writes and reads a test configuration record made of a 16-byte Id, an 18-byte name, a 20-byte
 * description, a packed info byte, one padding byte, then exactly three layer slots from the layer
 * strategy. The layer list can vary in length but the record cannot: missing layers are written as
 * empty slots, and empty slots are dropped on read.
 */
using Ralsanex.Common.ByteUtil;
using Ralsanex.Opm.Measurements;
using Ralsanex.Ppm.Measurements;
using Ralsanex.Ppm.Serialization;
using System;
using System.Collections.ObjectModel;
using System.IO;

namespace Ralsanex.Ppm.TestConfigurations.Serialization
{
    internal class TestConfigSerializationStrategy : ISerializationStrategy<PpmTestConfigDataModel>
    {
        private readonly ISerializationStrategy<LayerConfigDataModel> _layerConfigStrategy;

        public TestConfigSerializationStrategy(ISerializationStrategy<LayerConfigDataModel> layerConfigStrategy)
        {
            _layerConfigStrategy = layerConfigStrategy;
        }

        public PpmTestConfigDataModel Deserialize(BinaryReader reader, byte version = 0)
        {
            // Guid.ToByteArray and the Guid(byte[]) constructor use the same byte order, so the Id
            // round-trips exactly.
            PpmTestConfigDataModel testConfig = new PpmTestConfigDataModel
            {
                Id = new Guid(reader.ReadBytes(16)),
                Name = reader.ReadString(18),
                Description = reader.ReadString(20),
            };

            var info = reader.ReadByte();
            // Field positions mirror Serialize: measurement type at bit 0 and upstream status at
            // bit 2, two bits each, then location at bit 4 and the job flag at bit 5.
            testConfig.MeasurementType = (MeasurementType)info.GetBits(0, 2);
            testConfig.UpstreamStatus = (UpstreamStatus)info.GetBits(2, 2);
            testConfig.Location = (Location)info.GetBit(4);
            testConfig.IsFromJob = info.GetBool(5);

            reader.ReadByte(); // Padding

            testConfig.Layers = DeserializeLayerConfigs(reader, version);

            return testConfig;
        }

        private Collection<LayerConfigDataModel> DeserializeLayerConfigs(BinaryReader reader, byte version)
        {
            var layerConfigs = new Collection<LayerConfigDataModel>();

            // Always three slots, so the reader ends at the same offset whatever the layer count.
            for (int i = 0; i < 3; i++)
            {
                var layerConfig = _layerConfigStrategy.Deserialize(reader, version);
                if (layerConfig != null)
                {
                    layerConfigs.Add(layerConfig);
                }
            }

            return layerConfigs;
        }

        public void Serialize(PpmTestConfigDataModel model, byte version, BinaryWriter writer)
        {
            writer.Write(model.Id.ToByteArray());

            writer.Write(model.Name, 18);
            writer.Write(model.Description, 20);

            byte info = 0;
            info = info.AddBits(0, (byte)model.MeasurementType);
            info = info.AddBits(2, (byte)model.UpstreamStatus);
            info = info.AddBits(4, (byte)model.Location);
            info = info.AddBool(5, model.IsFromJob);
            writer.Write(info);

            writer.Pad(1);  //Padding

            SerializeLayerConfigs(model.Layers, version, writer);
        }

        private void SerializeLayerConfigs(Collection<LayerConfigDataModel> layerConfigs, byte version, BinaryWriter writer)
        {
            for (int i = 0; i < 3; i++)
            {
                // For example, two layers fill slots 0 and 1, slot 2 is written empty, and the
                // record reads back as two layers; layers after the third are not written.
                if (i < layerConfigs.Count)
                {
                    _layerConfigStrategy.Serialize(layerConfigs[i], version, writer);
                }
                else
                {
                    _layerConfigStrategy.Serialize(null, version, writer);
                }
            }
        }
    }
}
