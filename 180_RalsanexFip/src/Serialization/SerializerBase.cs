/*
 * Writes a plain-text header and then the BinaryFormatter graph of the optical file to one stream.
 * A subclass supplies the surrogate selector and binder. FileFactory's header sniffing reads this
 * layout back.
 */
using System.Runtime.Serialization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Ralsanex.Umm;

namespace Ralsanex.Fip.Serialization
{
	internal class SerializerBase
	{
		private readonly string _fileHeader;
		private readonly IOpticalFile _opticalFile;
		private readonly ISurrogateSelector _surrogateSelector;
		private readonly SerializationBinder _binder;

		protected SerializerBase(string fileHeader, IOpticalFile opticalFile, ISurrogateSelector surrogateSelector, SerializationBinder binder)
		{
            _fileHeader = fileHeader;
            _opticalFile = opticalFile;
            _surrogateSelector = surrogateSelector;
            _binder = binder;
		}

		public void BinarySerialize(Stream stream, bool disposeStream)
		{
            // StreamWriter's default UTF-8 encoding writes no BOM. Flushing puts the header bytes
            // ahead of the binary graph.
            var sw = new StreamWriter(stream);
            sw.Write(_fileHeader);
            sw.Flush();

            var formatter = new BinaryFormatter
			{
                SurrogateSelector = _surrogateSelector,
				Binder = _binder
			};
            formatter.Serialize(stream, _opticalFile);
            stream.Flush();
            // Disposing the writer closes the underlying stream. With false the writer is dropped
            // undisposed, so the stream stays open for the caller.
            if (disposeStream)
                sw.Dispose();
		}
    }
}
