/*
 * Stores a string as a UInt32 count of its UTF-8 bytes followed by those bytes; Read takes the
 * count first.
 */
using System.Text;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    internal sealed class StringUtf8BinaryFormatter : IPrimitiveBinaryFormatter<string>
    {
        #region --- Public Methods ---

        string IPrimitiveBinaryFormatter<string>.Read(IDbBinaryReader reader)
        {
            uint length = reader.ReadUInt32();
            byte[] value = reader.ReadBytes((int)length);
            return System.Text.Encoding.UTF8.GetString(value);
        }

        void IPrimitiveBinaryFormatter<string>.Write(string value, IDbBinaryWriter writer)
        {
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(value);
            // The prefix counts bytes, not characters: é becomes two bytes, so its prefix is 2.
            writer.Write((uint)bytes.Length);
            writer.Write(bytes);
        }

        #endregion
    }
}
