/*
 * Stateless adapter passing a 64-bit signed value straight to the reader's ReadInt64 and the
 * writer's Write(long), adding no framing of its own.
 */
namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    internal sealed class Int64BinaryFormatter : IPrimitiveBinaryFormatter<long>
    {
        #region --- Public Methods ---

        long IPrimitiveBinaryFormatter<long>.Read(IDbBinaryReader reader)
        {
            return reader.ReadInt64();
        }

        void IPrimitiveBinaryFormatter<long>.Write(long value, IDbBinaryWriter writer)
        {
            writer.Write(value);
        }

        #endregion
    }
}
