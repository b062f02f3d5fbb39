/*
 * Serializes a Guid as its 16 raw bytes in ToByteArray order and reads them back with the
 * Guid(byte[]) constructor. The version argument is ignored in both directions.
 */
using System;
using System.IO;

namespace Ralsanex.Ppm.Serialization
{
    internal class GuidSerializationStrategy : ISerializationStrategy<Guid>
    {
        public Guid Deserialize(BinaryReader reader, byte version = default(byte))
        {
            Guid Guid = new Guid(reader.ReadBytes(16));
            return Guid;
        }

        public void Serialize(Guid model, byte version, BinaryWriter writer)
        {
            writer.Write(model.ToByteArray());
        }
    }
}
