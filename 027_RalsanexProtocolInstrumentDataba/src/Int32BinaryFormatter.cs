/*
 * Stateless adapter passing a 32-bit signed value straight to the reader's ReadInt32 and the
 * writer's Write(int), adding no framing.
 */
namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    internal class Int32BinaryFormatter : IPrimitiveBinaryFormatter<int>
    {
        #region --- Public Methods ---

        int IPrimitiveBinaryFormatter<int>.Read(IDbBinaryReader reader)
        {
            return reader.ReadInt32();
        }

        void IPrimitiveBinaryFormatter<int>.Write(int value, IDbBinaryWriter writer)
        {
            writer.Write(value);
        }

        #endregion
    }
}
