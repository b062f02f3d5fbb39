/*
 * Stateless adapter passing a 16-bit unsigned value straight to the reader's ReadUInt16 and the
 * writer's Write(ushort), adding no framing.
 */
namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    internal sealed class UInt16BinaryFormatter : IPrimitiveBinaryFormatter<ushort>
    {
        #region --- Public Methods ---

        ushort IPrimitiveBinaryFormatter<ushort>.Read(IDbBinaryReader reader)
        {
            return reader.ReadUInt16();
        }

        void IPrimitiveBinaryFormatter<ushort>.Write(ushort value, IDbBinaryWriter writer)
        {
            writer.Write(value);
        }

        #endregion
    }
}
