/*
 * Declares binary serialization of single models and of collections. Each model or collection is
 * either written to a stream or returned as a byte array, read back from either source, and every
 * call is given a version byte.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;

namespace Ralsanex.Ppm.Serialization
{
    public interface IPpmBinarySerializer
    {
        /// <summary>
        /// The stream-writing overloads require an explicit version; the array-returning overloads
        /// and all reading overloads default the version to zero.
        /// </summary>
        void Serialize<T>(T model, Byte version, Stream outputStream);

        Byte[] Serialize<T>(T model, Byte version = default);

        void SerializeCollection<T>(IEnumerable<T> model, Byte version, Stream outputStream);

        Byte[] SerializeCollection<T>(IEnumerable<T> model, Byte version = default);

        T Deserialize<T>(Stream inputStream, Byte version = default);

        T Deserialize<T>(byte[] buffer, Byte version = default);

        Collection<T> DeserializeCollection<T>(Stream inputStream, Byte version = default);

        Collection<T> DeserializeCollection<T>(Byte[] buffer, Byte version = default);
    }
}
