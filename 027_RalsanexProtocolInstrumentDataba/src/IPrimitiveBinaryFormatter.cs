/*
 * Moves one value of type T to or from a database binary stream.
 */
namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    public interface IPrimitiveBinaryFormatter<T>
    {
        #region --- Public Methods ---

        T Read(IDbBinaryReader reader);

        void Write(T value, IDbBinaryWriter writer);

        #endregion
    }
}
