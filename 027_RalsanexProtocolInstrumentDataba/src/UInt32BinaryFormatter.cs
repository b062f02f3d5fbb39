/*
 * Stateless adapter passing a 32-bit unsigned value straight to the reader's ReadUInt32 and the
 * writer's Write(uint), adding no framing.
 */
namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    internal sealed class UInt32BinaryFormatter : IPrimitiveBinaryFormatter<uint>
    {
        #region --- Public Methods ---

        uint IPrimitiveBinaryFormatter<uint>.Read(IDbBinaryReader reader)
        {
            return reader.ReadUInt32();
        }

        void IPrimitiveBinaryFormatter<uint>.Write(uint value, IDbBinaryWriter writer)
        {
            writer.Write(value);
        }

        #endregion
    }
}
