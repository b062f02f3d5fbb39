/*
 * A BinaryReader that leaves its stream open on dispose and reads strings as NUL-terminated ASCII
 * without a length prefix.
 */
using System.IO;
using System.Text;

namespace Ralsanex.Ppm.Serialization
{
    internal class MyBinaryReader : BinaryReader
    {
        public MyBinaryReader(Stream input) : base(input, Encoding.Default, true)
        {
        }

        public override string ReadString()
        {
            using (var byteBuffer = new MemoryStream())
            {
                var currentByte = BaseStream.ReadByte();
                // Stops on 0 or on -1 at end of stream, so an unterminated string ends where the
                // data does.
                while (currentByte > 0)
                {
                    byteBuffer.WriteByte((byte)currentByte);
                    currentByte = BaseStream.ReadByte();
                }

                return Encoding.ASCII.GetString(byteBuffer.ToArray());
            }
        }
    }
}
