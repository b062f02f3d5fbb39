/*
 * Binary layouts for the module settings and network settings records. Deserialize and Serialize
 * read and write the same fields in the same order, and the version argument is never consulted.
 */
using System;
using System.IO;

using Ralsanex.Common.ByteUtil;
using Ralsanex.Ppm.Serialization;

using Ralsanex.Opm.Settings;

namespace Ralsanex.Ppm.Settings.Serialization
{
    internal class ModuleSettingsSerializationStrategy : ISerializationStrategy<ModuleSettings>
    {
        /// <summary>
        /// Reads 2 bytes: the auto shutoff delay byte, then a flags byte.
        /// </summary>
        public ModuleSettings Deserialize(BinaryReader reader, byte version = 0)
        {
            var deserializedObj = new ModuleSettings
            {
                AutoShutoffDelay = reader.ReadByte()
            };

            byte binFlags1 = reader.ReadByte();
            // Bit 0 holds the beep flag and bit 1 the upstream signal flag; the other bits are
            // ignored.
            deserializedObj.BeepIsEnabled = binFlags1.GetBool(0);
            deserializedObj.UpstreamSignalIsCw = binFlags1.GetBool(1);
            
            return deserializedObj;
        }

        public void Serialize(ModuleSettings model, byte version, System.IO.BinaryWriter writer)
        {
            writer.Write(model.AutoShutoffDelay);

            byte binFlags1 = 0;
            binFlags1 = binFlags1.AddBool(0, model.BeepIsEnabled);
            binFlags1 = binFlags1.AddBool(1, model.UpstreamSignalIsCw);
            writer.Write(binFlags1);
        }
    }

    internal class NetworkSettingsSerializationStrategy : ISerializationStrategy<NetworkSettings>
    {
        /// <summary>
        /// Unix epoch; LocalTime travels as whole seconds since this moment.
        /// </summary>
        private static readonly DateTime _epoch = new DateTime(1970, 1, 1);

        public NetworkSettings Deserialize(BinaryReader reader, byte version = 0)
        {
            var deserializedObj = new NetworkSettings();

            // An unsigned 32-bit value, so no time before the epoch can be read.
            deserializedObj.LocalTime = _epoch.AddSeconds(reader.ReadUInt32());
            deserializedObj.PhoneId = reader.ReadInt64();
            // The offset is a signed count of 30-minute steps; for example a byte of -4 gives -2
            // hours.
            deserializedObj.LocalTimeOffset = TimeSpan.FromMinutes(30 * reader.ReadSByte());
            // Skips 3 padding bytes, making the record 16 bytes long (4 + 8 + 1 + 3).
            reader.ReadBytes(3);
            

            return deserializedObj;
        }

        public void Serialize(NetworkSettings model, byte version, BinaryWriter writer)
        {
            // Convert.ToUInt32 rounds fractional seconds and throws OverflowException for a time
            // before the epoch.
            writer.Write(Convert.ToUInt32(model.LocalTime.Subtract(_epoch).TotalSeconds));
            writer.Write(model.PhoneId);
            // An offset that is not a multiple of 30 minutes is rounded by Convert.ToSByte; for
            // example +5:30 gives 330 / 30 = 11.
            writer.Write(Convert.ToSByte(model.LocalTimeOffset.TotalMinutes / 30));
            writer.Pad(3);
        }
    }
}
