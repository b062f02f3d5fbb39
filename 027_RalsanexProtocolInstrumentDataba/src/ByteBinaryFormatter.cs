/*
 * Stateless adapter that moves one byte between the database binary reader and writer with
 * ReadByte and Write(byte), adding no length or other framing.
 */
namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    internal sealed class ByteBinaryFormatter : IPrimitiveBinaryFormatter<byte>
    {
        #region --- Public Methods ---

        byte IPrimitiveBinaryFormatter<byte>.Read(IDbBinaryReader reader)
        {
            return reader.ReadByte();
        }

        void IPrimitiveBinaryFormatter<byte>.Write(byte value, IDbBinaryWriter writer)
        {
            writer.Write(value);
        }

        #endregion
    }
}
