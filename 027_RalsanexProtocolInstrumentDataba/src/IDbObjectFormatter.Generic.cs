/*
 * Redeclares CreateDbObject to return T; an implementer must also supply the non-generic IDbObject
 * version.
 */
namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    public interface IDbObjectFormatter<T> : IDbObjectFormatter where T : IDbObject
    {
        #region --- Public Methods ---

        T CreateDbObject();

        #endregion
    }
}
