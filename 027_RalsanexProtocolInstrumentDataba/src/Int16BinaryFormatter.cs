/*
 * Stateless adapter passing a 16-bit signed value straight to the reader's ReadInt16 and the
 * writer's Write(short), adding no framing of its own.
 */
namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    internal class Int16BinaryFormatter : IPrimitiveBinaryFormatter<short>
    {
        #region --- Public Methods ---

        short IPrimitiveBinaryFormatter<short>.Read(IDbBinaryReader reader)
        {
            return reader.ReadInt16();
        }

        void IPrimitiveBinaryFormatter<short>.Write(short value, IDbBinaryWriter writer)
        {
            writer.Write(value);
        }

        #endregion
    }
}
