using System;
using System.Collections.ObjectModel;
using System.IO;
using Ralsanex.Common.ByteUtil;
using Ralsanex.Common.Models;
using Ralsanex.Opm.LiveMeasurements;
using Ralsanex.Opm.Measurements;
using Ralsanex.Ppm.Measurements;
using Ralsanex.Ppm.Serialization;

namespace Ralsanex.Ppm.LiveMeasurements.Serialization
{
    /// <summary>
    /// The live data record: its ids and states, then the analyzed result with always three layer
    /// slots, so the record keeps one length.
    /// </summary>
    internal class PpmLiveMeasurementSerializationStrategy : ISerializationStrategy<PpmLiveMeasurement>
    {
        private const int LayerCount = 3;

        public PpmLiveMeasurement Deserialize(BinaryReader reader, byte version = 0)
        {
            var measurement = new PpmLiveMeasurement
            {
                Name = reader.ReadString(20),
                JobId = new Guid(reader.ReadBytes(16)),
                TestPointId = new Guid(reader.ReadBytes(16)),
                TestConfigId = new Guid(reader.ReadBytes(16))
            };
            var flags = reader.ReadByte();
            measurement.IsPaused = flags.GetBool(0);
            measurement.HasStoredMeasurement = flags.GetBool(1);
            measurement.VflStatus = (VflStatus)reader.ReadByte();
            measurement.MeasurementType = (MeasurementType)reader.ReadByte();
            measurement.UpstreamStatus = (UpstreamStatus)reader.ReadByte();

            var verdict = (Verdict)reader.ReadByte();
            var layerResults = new Collection<LayerResult>();
            for (var i = 0; i < LayerCount; i++)
            {
                layerResults.Add(new LayerResult
                {
                    Name = reader.ReadString(20),
                    IsActive = reader.ReadBoolean(),
                    DownstreamChannelResult = DeserializeChannelResult(reader, measurement.MeasurementType),
                    UpstreamChannelResult = DeserializeChannelResult(reader, measurement.MeasurementType)
                });
            }
            measurement.TestResult = new PpmTestResult(verdict, layerResults);
            return measurement;
        }

        /// <summary>
        /// An absent result is a zero flag followed by the same number of bytes as a present one.
        /// </summary>
        private static IChannelResult DeserializeChannelResult(BinaryReader reader, MeasurementType measurementType)
        {
            var hasValue = reader.ReadBoolean();
            var wavelength = reader.ReadUInt16();
            var powerValue = reader.ReadDouble();
            var powerValidity = (Validity)reader.ReadByte();
            var referenceValue = reader.ReadDouble();
            var referenceValidity = (Validity)reader.ReadByte();
            var minimumThreshold = reader.ReadDouble();
            var maximumThreshold = reader.ReadDouble();
            var hasDeviceRange = reader.ReadBoolean();
            var deviceRange = new Range<double>(reader.ReadDouble(), reader.ReadDouble());
            var direction = (Direction)reader.ReadByte();
            var signal = (Signal)reader.ReadByte();
            var isActive = reader.ReadBoolean();
            var verdict = (Verdict)reader.ReadByte();
            var isHeartbeat = reader.ReadBoolean();
            if (!hasValue)
                return null;

            // NaN stands for "no threshold", as in the stored results.
            return ChannelResult.From(wavelength, powerValue, powerValidity, referenceValue, referenceValidity,
                double.IsNaN(minimumThreshold) ? (double?)null : minimumThreshold,
                double.IsNaN(maximumThreshold) ? (double?)null : maximumThreshold,
                hasDeviceRange ? deviceRange : null, direction, signal, isActive, verdict, isHeartbeat, measurementType);
        }

        public void Serialize(PpmLiveMeasurement model, byte version, BinaryWriter writer)
        {
            writer.Write(model.Name, 20);
            writer.Write(model.JobId.ToByteArray());
            writer.Write(model.TestPointId.ToByteArray());
            writer.Write(model.TestConfigId.ToByteArray());
            byte flags = 0;
            flags = flags.AddBool(0, model.IsPaused);
            flags = flags.AddBool(1, model.HasStoredMeasurement);
            writer.Write(flags);
            writer.Write((byte)model.VflStatus);
            writer.Write((byte)model.MeasurementType);
            writer.Write((byte)model.UpstreamStatus);

            writer.Write((byte)model.TestResult.Verdict);
            for (var i = 0; i < LayerCount; i++)
            {
                var layer = i < model.TestResult.LayerResults.Count ? model.TestResult.LayerResults[i] : new LayerResult { Name = string.Empty };
                writer.Write(layer.Name, 20);
                writer.Write(layer.IsActive);
                SerializeChannelResult(layer.DownstreamChannelResult, writer);
                SerializeChannelResult(layer.UpstreamChannelResult, writer);
            }
        }

        private static void SerializeChannelResult(IChannelResult result, BinaryWriter writer)
        {
            writer.Write(result != null);
            writer.Write(Convert.ToUInt16(result?.Wavelength ?? 0));
            writer.Write(result?.PowerValue ?? 0);
            writer.Write((byte)(result?.PowerValidity ?? 0));
            writer.Write(result?.ReferenceValue ?? 0);
            writer.Write((byte)(result?.ReferenceValidity ?? 0));
            writer.Write(result?.MinimumThreshold ?? double.NaN);
            writer.Write(result?.MaximumThreshold ?? double.NaN);
            writer.Write(result?.DeviceRange != null);
            writer.Write(result?.DeviceRange?.Minimum ?? 0);
            writer.Write(result?.DeviceRange?.Maximum ?? 0);
            writer.Write((byte)(result?.Direction ?? 0));
            writer.Write((byte)(result?.Signal ?? 0));
            writer.Write(result?.IsActive ?? false);
            writer.Write((byte)(result?.Verdict ?? 0));
            writer.Write(result?.IsHeartbeat ?? false);
        }
    }
}
