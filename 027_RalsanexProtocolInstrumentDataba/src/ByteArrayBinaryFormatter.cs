/*
 * Stores a byte array as a UInt32 count followed by its bytes, so {7, 8} becomes count 2 then 7
 * and 8; Read takes the count first.
 */
namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    internal sealed class ByteArrayBinaryFormatter : IPrimitiveBinaryFormatter<byte[]>
    {
        #region --- Public Methods ---

        byte[] IPrimitiveBinaryFormatter<byte[]>.Read(IDbBinaryReader reader)
        {
            uint length = reader.ReadUInt32();
            return reader.ReadBytes((int)length);
        }

        void IPrimitiveBinaryFormatter<byte[]>.Write(byte[] value, IDbBinaryWriter writer)
        {
            writer.Write((uint)value.GetLength(0));
            writer.Write(value);
        }

        #endregion
    }
}
