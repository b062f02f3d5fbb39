/*
 * Writes a serializer's header and binary graph to a new file or to a caller's MemoryStream.
 */
using System.IO;

// ReSharper disable once CheckNamespace
namespace Ralsanex.Fip.Serialization
{
	public class FileWriterBase
	{
        private readonly SerializerBase _serializer;

		internal FileWriterBase(SerializerBase serializer)
        {
            _serializer = serializer;
        }

        public void Save(string filePath)
        {
            // FileMode.Create overwrites an existing file.
            using (var fs = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite))
                _serializer.BinarySerialize(fs, true);
        }

        public void Save(MemoryStream measureStream)
        {
            // Passing false keeps the MemoryStream open so the caller can read it.
            _serializer.BinarySerialize(measureStream, false);
        }
    }
}
