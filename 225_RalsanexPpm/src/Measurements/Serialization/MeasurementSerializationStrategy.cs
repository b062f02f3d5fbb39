/*
 * Converts a whole device measurement to and from a binary record with a fixed field order. The
 * record holds a 16-byte job GUID, then a 20-byte block (a name for the local job, otherwise a
 * test point GUID plus 4 padding bytes), a 4-byte Unix timestamp, a flags byte and a partial test
 * config with three layer slots. It ends with the power PON record, then either the reference PON
 * record or 184 filler bytes. PON records and layer thresholds are read and written by the
 * injected strategies, and every fixed-width choice here is repeated exactly in both directions.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using Ralsanex.Common.ByteUtil;
using Ralsanex.Common.Conversion;
using Ralsanex.Opm.Jobs;
using Ralsanex.Opm.Measurements;
using Ralsanex.Ppm.Serialization;
using Ralsanex.Ppm.TestConfigurations;

namespace Ralsanex.Ppm.Measurements.Serialization
{
    internal class MeasurementSerializationStrategy : ISerializationStrategy<PpmDeviceMeasurement>
    {
        private readonly ISerializationStrategy<PonMeasurement> _ponMeasurementStrategy;
        private readonly ISerializationStrategy<PpmThresholdsDataModel> _channelConfigStrategy;

        public MeasurementSerializationStrategy(ISerializationStrategy<PonMeasurement> ponMeasurementStrategy, ISerializationStrategy<PpmThresholdsDataModel> channelConfigStrategy)
        {
            _ponMeasurementStrategy = ponMeasurementStrategy;
            _channelConfigStrategy = channelConfigStrategy;
        }

        public PpmDeviceMeasurement Deserialize(BinaryReader reader, byte version = 0)
        {
            var measurement = new PpmDeviceMeasurement();
            measurement.JobId = new Guid(reader.ReadBytes(16));
            // Both branches take 20 bytes, a 20-byte name or a 16-byte GUID plus 4 padding bytes,
            // so the timestamp starts at the same offset either way.
            measurement.Name = measurement.JobId == Job.LocalJobId ? reader.ReadString(20) : null;
            measurement.TestPointId = measurement.JobId == Job.LocalJobId ? Guid.Empty : DeserializeTestPointId(reader);

            // The stored value is unsigned Unix seconds, marked as local time, so the resulting
            // offset comes from the machine's time zone. Serialize converts to LocalDateTime
            // before writing to match this.
            measurement.Timestamp = new DateTimeOffset(DateTime.SpecifyKind(reader.ReadUInt32().ToDateTimeFromUnixTime(), DateTimeKind.Local));

            var flags = reader.ReadByte();
            // Bits 0 to 4 of this byte pair with the AddBool positions in Serialize.
            measurement.MeasurementType = flags.GetBool(0) ? MeasurementType.Loss : MeasurementType.Power;
            measurement.UpstreamStatus = flags.GetBool(1) ? UpstreamStatus.Enabled : UpstreamStatus.Disabled;
            measurement.UpstreamSignal = flags.GetBool(2) ? Signal.Burst : Signal.Cw;
            // Bit 3 is not stored on the model. It only says whether a reference PON record
            // follows or whether its 184-byte slot is filler.
            var hasReferenceMeasurement = flags.GetBool(3);
            measurement.ReferenceIsEdited = flags.GetBool(4);

            measurement.TestConfig = DeserializePartialTestConfig(reader, version);
            measurement.PowerPonMeasurement = _ponMeasurementStrategy.Deserialize( reader, version);
            if (hasReferenceMeasurement)
            {
                measurement.ReferencePonMeasurement = _ponMeasurementStrategy.Deserialize( reader, version);
            }
            else
            {
                // 184 is the fixed block size used by PonMeasurementSerializationStrategy.
                // Skipping it keeps the stream aligned for whatever follows when there is no
                // reference.
                reader.ReadBytes( 184);
            }
            return measurement;
        }

        private Guid DeserializeTestPointId(BinaryReader reader)
        {
            const int padding = 4;

            var testPointId = new Guid( reader.ReadBytes(16));
            reader.ReadBytes( padding);
            return testPointId;
        }

        private PpmTestConfigDataModel DeserializePartialTestConfig(BinaryReader reader, byte version)
        {
            var testConfig = new PpmTestConfigDataModel();
            var flags = reader.ReadByte();
            // The positions and widths here pair with the AddBits and AddBool calls in
            // SerializePartialTestConfig, with fields at positions 0, 2, 4 and 5.
            testConfig.MeasurementType = ( MeasurementType) flags.GetBits( 0, 2);
            testConfig.UpstreamStatus = ( UpstreamStatus) flags.GetBits( 2, 2);
            testConfig.Location = ( Location) flags.GetBit( 4);
            testConfig.IsFromJob = flags.GetBool( 5);

            // The name is a fixed 18-byte field, and the GUID follows straight after it.
            testConfig.Name = reader.ReadString( 18);
            testConfig.Id =  new Guid( reader.ReadBytes(16));

            testConfig.Layers = DeserializePartialLayerConfigs( reader, version);
            return testConfig;
        }

        private Collection<LayerConfigDataModel> DeserializePartialLayerConfigs(BinaryReader reader, byte version)
        {
            var layers = new Collection<LayerConfigDataModel>();
            // All three slots are always consumed, but empty ones are dropped. The result holds 0
            // to 3 layers and no longer records which slot each layer came from.
            for (var i = 0; i < 3; i++)
            {
                var layer = DeserializePartialLayerConfig( reader, version);
                if (layer != null)
                    layers.Add(layer);
            }
            return layers;
        }

        private LayerConfigDataModel DeserializePartialLayerConfig(BinaryReader reader, byte version)
        {
            // A first byte of 255 marks an empty slot. For any other value, the same byte is read
            // as the layer standard.
            const ushort indicateNoLayerConfig = 255;
            
            if (reader.PeekByte() != indicateNoLayerConfig)
            {
                var layerConfig = new LayerConfigDataModel
                {
                    Standard = ( LayerStandard) reader.ReadByte()
                };
                reader.ReadByte(); // *** Reserved Byte ***
                // The three threshold blocks are read in the order upstream power, downstream
                // power, downstream loss, which SerializePartialLayerConfig must keep.
                layerConfig.UpstreamPowerThresholds = _channelConfigStrategy.Deserialize( reader, version);
                layerConfig.DownstreamPowerThresholds = _channelConfigStrategy.Deserialize( reader, version);
                layerConfig.DownstreamLossThresholds = _channelConfigStrategy.Deserialize( reader, version);
                return layerConfig;
            }
            // An empty slot takes 20 bytes, including the marker byte, so the next slot starts
            // right after it.
            reader.ReadBytes( 20);
            return null;
        }

        public void Serialize( PpmDeviceMeasurement model, byte version, BinaryWriter writer)
        {
            // ToByteArray and the Guid(byte[]) constructor use the same byte order, so the ID
            // reads back as the same value.
            writer.Write(model.JobId.ToByteArray());
            if (model.JobId == Job.LocalJobId)
            {
                // The name is written into a fixed 20-byte field, which fills the same space as
                // the test point GUID plus padding in the other branch.
                writer.Write(model.Name, 20);
            }
            else
            {
                SerializeTestPointId( model.TestPointId, writer);
            }

            writer.Write(model.Timestamp.LocalDateTime.ToUnixTime());
            
            byte flags = 0;
            flags = flags.AddBool(0, model.MeasurementType == MeasurementType.Loss);
            flags = flags.AddBool(1, model.UpstreamStatus == UpstreamStatus.Enabled);
            flags = flags.AddBool(2, model.UpstreamSignal == Signal.Burst);
            // The reference flag is computed from whether a reference exists, so it always agrees
            // with what is written at the end of the record.
            flags = flags.AddBool(3, model.ReferencePonMeasurement != null);
            flags = flags.AddBool(4, model.ReferenceIsEdited);
            writer.Write(flags);
            
            SerializePartialTestConfig( model.TestConfig, version, writer);
            _ponMeasurementStrategy.Serialize( model.PowerPonMeasurement, version, writer);
            if (model.ReferencePonMeasurement != null)
            {
                _ponMeasurementStrategy.Serialize( model.ReferencePonMeasurement, version, writer);
            }
            else
            {
                // This filler keeps the record the same length when there is no reference,
                // matching the 184-byte skip in Deserialize.
                writer.Pad( 184);
            }
        }

        private void SerializeTestPointId(Guid model, BinaryWriter writer)
        {
            const int testPointIdPadding = 4;

            writer.Write(model.ToByteArray());
            writer.Pad( testPointIdPadding);
        }

        private void SerializePartialTestConfig(PpmTestConfigDataModel model, byte version, BinaryWriter writer)
        {
            byte flags = 0;
            flags = flags.AddBits(0, (byte) model.MeasurementType);
            flags = flags.AddBits(2, (byte) model.UpstreamStatus);
            flags = flags.AddBits(4, (byte) model.Location);
            flags = flags.AddBool(5, model.IsFromJob);
            writer.Write(flags);

            writer.Write(model.Name, 18);
            
            writer.Write(model.Id.ToByteArray());
            
            SerializePartialLayerConfigs( model.Layers, version, writer);
        }

        private void SerializePartialLayerConfigs(Collection<LayerConfigDataModel> layerConfigs, byte version, BinaryWriter writer)
        {
            // Exactly three slots are always written. Missing layers become empty slots, and any
            // layer after the third is not written.
            for (var i = 0; i < 3; i++)
            {
                SerializePartialLayerConfig( i < layerConfigs.Count ? layerConfigs[i] : null, version, writer);
            }
        }

        private void SerializePartialLayerConfig(LayerConfigDataModel model, byte version, BinaryWriter writer)
        {
            if (model != null)
            {
                writer.Write( ( byte) model.Standard);
                writer.Pad( 1); // *** Reserved Byte ***
                _channelConfigStrategy.Serialize( model.UpstreamPowerThresholds, version, writer);
                _channelConfigStrategy.Serialize( model.DownstreamPowerThresholds, version, writer);
                _channelConfigStrategy.Serialize( model.DownstreamLossThresholds, version, writer);
            }
            else
            {
                // Pad writes 0xFF, so the slot's first byte is the 255 marker that Deserialize
                // looks for as "no layer".
                writer.Pad( 20);
            }
        }
    }
}
