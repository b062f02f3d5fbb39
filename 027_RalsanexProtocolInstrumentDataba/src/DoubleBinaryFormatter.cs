/*
 * Stateless adapter that hands a double directly to the reader's ReadDouble and the writer's
 * Write(double), with no conversion or framing of its own.
 */
namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    internal sealed class DoubleBinaryFormatter : IPrimitiveBinaryFormatter<double>
    {
        #region --- Public Methods ---

        double IPrimitiveBinaryFormatter<double>.Read(IDbBinaryReader reader)
        {
            return reader.ReadDouble();
        }

        void IPrimitiveBinaryFormatter<double>.Write(double value, IDbBinaryWriter writer)
        {
            writer.Write(value);
        }

        #endregion
    }
}
