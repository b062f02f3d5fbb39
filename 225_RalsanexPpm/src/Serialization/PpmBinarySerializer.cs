/*
 * Turns models into bytes and back by resolving an ISerializationStrategy<T> for the type on each
 * call. The strategy then runs over a MyBinaryWriter or MyBinaryReader wrapped around the caller's
 * stream. Both wrappers leave the stream open, so several items can be written to or read from one
 * stream in sequence, which the collection methods rely on. Failures inside a strategy surface as
 * SerializationException with the original as inner exception. Errors from resolving the strategy
 * are not wrapped.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Runtime.Serialization;

namespace Ralsanex.Ppm.Serialization
{
    internal class PpmBinarySerializer : IPpmBinarySerializer
    {
        private readonly ISerializationStrategyFactory _factory;

        public PpmBinarySerializer(ISerializationStrategyFactory factory)
        {
            _factory = factory;
        }

        /// <summary>
        /// Disposing the writer flushes it before returning, while outputStream stays open for the
        /// next item.
        /// </summary>
        public void Serialize<T>(T model, byte version, Stream outputStream)
        {
            var strategy = _factory.Create<T>();
            using (var writer = new MyBinaryWriter(outputStream))
            {
                try
                {
                    strategy.Serialize(model, version, writer);
                }
                catch (Exception ex)
                {
                    throw new SerializationException(ex.Message, ex);
                }
            }
        }

        public byte[] Serialize<T>(T model, byte version)
        {
            using (var ms = new MemoryStream())
            {
                Serialize(model, version, ms);
                // ToArray works here because the writer left the stream open.
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Items are written back to back with no count or separator. Reading them back therefore
        /// depends on each strategy consuming exactly its own bytes.
        /// </summary>
        public void SerializeCollection<T>(IEnumerable<T> model, byte version, Stream outputStream)
        {
            foreach (var data in model)
            {
                Serialize(data, version, outputStream);
            }
        }

        public byte[] SerializeCollection<T>(IEnumerable<T> model, byte version)
        {
            using (var ms = new MemoryStream())
            {
                SerializeCollection(model, version, ms);
                return ms.ToArray();
            }
        }

        public T Deserialize<T>(Stream inputStream, byte version = 0)
        {
            var strategy = _factory.Create<T>();
            using (var reader = new MyBinaryReader(inputStream))
            {
                try
                {
                    return strategy.Deserialize(reader, version);
                }
                catch (Exception ex)
                {
                    throw new SerializationException(ex.Message, ex);
                }
            }
        }

        public T Deserialize<T>(byte[] buffer, byte version = 0)
        {
            using (var ms = new MemoryStream(buffer))
            {
                return Deserialize<T>(ms, version);
            }
        }

        public Collection<T> DeserializeCollection<T>(Stream inputStream, byte version = 0)
        {
            var result = new Collection<T>();

            // Requires a seekable stream with a Length. An empty stream yields an empty
            // collection.
            while (inputStream.Position < inputStream.Length)
            {
                result.Add(Deserialize<T>(inputStream, version));
            }

            return result;
        }

        public Collection<T> DeserializeCollection<T>(byte[] data, byte version = 0)
        {
            using (var ms = new MemoryStream(data))
            {
                return DeserializeCollection<T>(ms, version);
            }
        }
    }
}
