/*
 * Binary writer over a stream, offered as an IDbBinaryWriter with no added behavior.
 */
using System.IO;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    public class DbSerializationBinaryWriter : BinaryWriter, IDbBinaryWriter
    {
        public DbSerializationBinaryWriter(Stream stream)
            : base(stream)
        {            
        }
    }
}
