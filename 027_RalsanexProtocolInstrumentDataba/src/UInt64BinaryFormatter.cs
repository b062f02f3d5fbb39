/*
 * Stateless adapter passing a 64-bit unsigned value straight to the reader's ReadUInt64 and the
 * writer's Write(ulong), adding no framing.
 */
namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    internal sealed class UInt64BinaryFormatter : IPrimitiveBinaryFormatter<ulong>
    {
        #region --- Public Methods ---

        ulong IPrimitiveBinaryFormatter<ulong>.Read(IDbBinaryReader reader)
        {
            return reader.ReadUInt64();
        }

        void IPrimitiveBinaryFormatter<ulong>.Write(ulong value, IDbBinaryWriter writer)
        {
            writer.Write(value);
        }

        #endregion
    }
}
