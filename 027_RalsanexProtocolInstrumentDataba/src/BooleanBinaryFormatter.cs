/*
 * Stateless adapter that passes a bool straight to the IDbBinaryReader and IDbBinaryWriter, so its
 * stored width is whatever their ReadBoolean and Write(bool) use.
 */
namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    internal sealed class BooleanBinaryFormatter : IPrimitiveBinaryFormatter<bool>
    {
        #region --- Public Methods ---

        bool IPrimitiveBinaryFormatter<bool>.Read(IDbBinaryReader reader)
        {
            return reader.ReadBoolean();
        }

        void IPrimitiveBinaryFormatter<bool>.Write(bool value, IDbBinaryWriter writer)
        {
            writer.Write(value);
        }

        #endregion
    }
}
