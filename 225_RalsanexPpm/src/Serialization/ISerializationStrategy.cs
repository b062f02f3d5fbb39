/*
 * A per-type strategy that reads a model from a BinaryReader and writes one to a BinaryWriter.
 */
using System;
using System.IO;

namespace Ralsanex.Ppm.Serialization
{
    internal interface ISerializationStrategy<T>
    {
        T Deserialize(BinaryReader reader, Byte version = default);

        void Serialize(T model, Byte version, BinaryWriter writer);
    }
}
