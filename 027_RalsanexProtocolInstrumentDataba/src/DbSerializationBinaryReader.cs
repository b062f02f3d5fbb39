/*
 * Binary reader over a stream that also exposes the stream's position for reading and seeking.
 * Setting Position needs a seekable stream, as Stream.Position does.
 */
using System.IO;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    public class DbSerializationBinaryReader : BinaryReader, IDbBinaryReader
    {
        private readonly Stream m_stream;

        public DbSerializationBinaryReader(Stream stream)
            : base(stream)
        {
            m_stream = stream;
        }

        public long Position
        {
            get
            {
                return m_stream.Position;
            }
            set
            {
                m_stream.Position = value;
            }
        }
    }
}
