/*
 * Non-generic contract for producing an IDbObject without knowing its concrete type.
 */
namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    public interface IDbObjectFormatter
    {
        #region --- Public Methods ---

        IDbObject CreateDbObject();

        #endregion
    }
}
